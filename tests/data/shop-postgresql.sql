-- The PostgreSQL test database of the source-side tests (.ci/run creates it as database shop, owner brivitro).
CREATE TABLE customers (
    customer_id integer PRIMARY KEY,
    name varchar(100) NOT NULL,
    email varchar(200) UNIQUE,
    created_at timestamp NOT NULL DEFAULT now()
);
COMMENT ON TABLE customers IS 'People who order';
COMMENT ON COLUMN customers.email IS 'Contact address';

CREATE TABLE orders (
    order_id integer PRIMARY KEY,
    customer_id integer NOT NULL REFERENCES customers (customer_id),
    total numeric(10, 2) NOT NULL,
    status varchar(20),
    ordered_on date,
    CONSTRAINT orders_customer_status_key UNIQUE (customer_id, order_id)
);

CREATE VIEW big_orders AS
    SELECT o.order_id, c.name, o.total FROM orders o JOIN customers c ON c.customer_id = o.customer_id WHERE o.total > 100;

CREATE FUNCTION order_count(p_customer_id integer) RETURNS integer LANGUAGE sql AS
    'SELECT count(*)::integer FROM orders WHERE customer_id = p_customer_id';

CREATE PROCEDURE close_orders(p_customer_id integer) LANGUAGE sql AS
    'UPDATE orders SET status = ''closed'' WHERE customer_id = p_customer_id';

CREATE FUNCTION orders_set_status() RETURNS trigger LANGUAGE plpgsql AS
    'BEGIN IF NEW.status IS NULL THEN NEW.status := ''new''; END IF; RETURN NEW; END';

CREATE TRIGGER orders_status_trigger BEFORE INSERT ON orders FOR EACH ROW EXECUTE FUNCTION orders_set_status();

INSERT INTO customers (customer_id, name, email) VALUES
    (1, 'Alice Smith', 'alice@example.com'),
    (2, 'Bob', NULL),
    (3, 'Carl', 'carl-at-example'),
    (4, 'Dorothy Jones', 'dorothy@example.com');

INSERT INTO orders (order_id, customer_id, total, status, ordered_on) VALUES
    (10, 1, 250.00, 'open', '2024-03-01'),
    (11, 1, 20.50, 'closed', '2024-01-15'),
    (12, 2, 99.99, 'open', '2024-03-01'),
    (13, 4, 120.00, NULL, NULL);
